/*
 * Loads the "Scenario" text once, on the first SciList call, and parses it into dialog blocks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LoadScenarioContent{
	List<ScenarioContentInfo> sciList;

	public LoadScenarioContent(){}

	public List<ScenarioContentInfo> SciList(){
		if(sciList==null){
			LoadDialog();
		}
		return sciList;
	}
	
	private void LoadDialog(){
		List<ScenarioContentInfo> li=new List<ScenarioContentInfo>();

		
		string str = MyTools.loadTxt("Scenario");
		string tag = "----------------------------------------------";
		// Splits at every '-' character, not at the whole dash line; RemoveEmptyEntries drops the
		// empty pieces between consecutive dashes.
		string[] dialog=str.Split(tag.ToCharArray(),StringSplitOptions.RemoveEmptyEntries);

		
		for(int i=0;i<dialog.Length;i++){
			ScenarioContentInfo sci=new ScenarioContentInfo();
			// Indexes the latest speaker entry. At -1, text lines that come before any speaker row
			// are ignored.
			int count=-1;

			string[] Xs=dialog[i].Trim().Split('\n');
			//第几条数据
			for(int j=0;j<Xs.Length;j++){
				// Each line is trimmed before splitting, which strips a trailing '\r'. Two fields
				// make the header (id, explain); four fields start a speaker entry; anything else
				// is text for the current entry. For example, "3\tintro", then "A\th\tc\tL", then
				// "Hi" gives id 3 with one entry, A, holding the text "Hi".
				string[] Ys=Xs[j].Trim().Split('\t');
				if(Ys.Length==2){
					sci.id=int.Parse(Ys[0]);
					sci.explain=Ys[1];
				}
				//文本数据
				else if(Ys.Length==4){
					count++;
					EveryContentInfo eci=new EveryContentInfo();
					eci.name=Ys[0];
					eci.headPortrait=Ys[1];
					eci.audioClip=Ys[2];
					eci.leftRight=Ys[3];
					
					sci.contentList.Add(eci);
					
				}
				else if(count<sci.contentList.Count&&count>=0&&!string.IsNullOrEmpty(Ys[0])){
					sci.contentList[count].contentTextList.Add(Ys[0].Trim());
				}
			}
			li.Add(sci);
		}
		sciList=li;
	}
}
