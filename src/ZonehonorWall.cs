/*
 * Tracks which owned honors are displayed in the wall's slots. list_honor holds the parsed honors,
 * hasHonor the onlyID per slot (-1 for empty) and honorWall the matching Honor objects.
 * save_hasHonor is the last applied layout, diffed against each new one to flip each honor's
 * isZhanshi flag. Changes go to the server as a comma string and come back through
 * serverReceive_AddHonorInWall.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;

/// <summary>
/// 荣誉室
/// </summary>
public class ZonehonorWall{
	public Honor[] honorWall;
	private int[] hasHonor;     //当前已展示列表
	private int[] save_hasHonor;     //保存的数据
	public int wallMax;          //荣誉墙数量
	private List<Honor> list_honor = new List<Honor>(); //拥有的荣誉

	public ZonehonorWall(){
	}

	/// <summary>
	/// Clears the layout but keeps list_honor, so a following setWallMax still looks up slots in
	/// the previous honor list.
	/// </summary>
	public void rest(){
		honorWall = null;
		hasHonor = null;
		save_hasHonor = null;
		wallMax = 0;
	}

	public void setZoneHonorWall(string data, string wall){

		// A null or literal "null" payload empties the honor list and leaves the wall arrays as
		// they were.
		if(data == null || data.Equals("null"))
		{
			list_honor.Clear();
			return;
		}

		list_honor.Clear();
		if(!data.Equals(string.Empty))
		{
			// Each comma item is onlyID:type:id:time, so 12:1:3:t gives onlyID 12.
			string[] split = data.Split(',');
			for(int i=0;i<split.Length;i++)
			{
				Honor honor = new Honor();
				honor.setHonor(split[i]);
				list_honor.Add(honor);
			}
		}

		//设置荣誉墙数量
		string[] vsd = wall.Split(',');
		wallMax = vsd.Length;
		hasHonor = new int[vsd.Length];
		honorWall = new Honor[vsd.Length];
		// A slot holding an id that is not owned gets a null honour, and its flag is skipped.
		for(int j=vsd.Length-1;j>=0;j--)
		{
			hasHonor[j] =int.Parse(vsd[j]);
			honorWall[j] = getHonorData(hasHonor[j]);
			if(hasHonor[j] > -1 && honorWall[j] != null)
			{
				honorWall[j].isZhanshi = 1;
			}
		}

		// With a saved layout, slots that became empty clear their old honor's isZhanshi, and
		// newly filled slots set it. A saved layout shorter than the new one is first padded with
		// -1.
		if(save_hasHonor == null)
		{
			save_hasHonor = new int[hasHonor.Length];
			for(int i=0;i<save_hasHonor.Length;i++)
			{
				save_hasHonor[i] = hasHonor[i];
			}
		}else
		{
			if(save_hasHonor.Length < hasHonor.Length)
			{
				int oldLen = save_hasHonor.Length;
				Array.Resize(ref save_hasHonor, hasHonor.Length);
				for(int k=oldLen;k<save_hasHonor.Length;k++)
				{
					save_hasHonor[k] = -1;
				}
			}
			for(int i=0;i<hasHonor.Length;i++)
			{
				if(hasHonor[i] == -1 && save_hasHonor[i] != -1)
				{
					getHonorData(save_hasHonor[i]).isZhanshi = 0;
				}else if(hasHonor[i] != -1 && save_hasHonor[i] == -1)
				{
					getHonorData(hasHonor[i]).isZhanshi = 1;
				}
				
				save_hasHonor[i] = hasHonor[i];
			}
		}
	}

	public List<Honor> getHonorWall(){
		return this.list_honor;
	}

	//设置荣誉墙数量
	public void setWallMax(int num){
		this.wallMax = num;
		// Keeps existing slots up to the new size and pads with -1: hasHonor [4,7] with num 3
		// gives [4,7,-1]. save_hasHonor restarts from the same values.
		int[] temp_TL_State = new int[this.wallMax];

		save_hasHonor = new int[temp_TL_State.Length];
		for(int i=0;i<temp_TL_State.Length;i++)
		{
			temp_TL_State[i] = -1;
			if(hasHonor!=null && i < hasHonor.Length)
			{
				temp_TL_State[i] = hasHonor[i];
			}
			save_hasHonor[i] = temp_TL_State[i];
		}
		this.hasHonor = temp_TL_State;

		this.honorWall = null;
		this.honorWall = new Honor[this.hasHonor.Length];
		for(int j=this.hasHonor.Length-1;j>=0;j--)
		{
			
			this.honorWall[j] = getHonorData(this.hasHonor[j]);
		}
	}

	/// <summary> 获取荣誉
	/// Gets the honor data.
	/// </summary>
	/// <returns>The honor data.</returns>
	/// <param name="id">Identifier.</param>
	private Honor getHonorData(int id){
		// Searches from the end, so the last of several honors with the same onlyID wins. Returns
		// null when the id is absent, which covers the -1 empty marker unless an honor has that
		// id.
		for(int i=this.list_honor.Count-1;i>=0;i--){
			if(this.list_honor[i].onlyID == id)
			{
				return this.list_honor[i];
			}
		}
		return null;
	}


	//将荣誉放到展示状态
	public void serverSend_addHonorInWall(int index, Honor data)
	{
		// Needs hasHonor at least wallMax long and index below wallMax. Only the request is sent;
		// local state changes when the reply is applied.
		int[] temp_TL_State = new int[wallMax];

		for(int i=0;i<temp_TL_State.Length;i++)
		{
			temp_TL_State[i] = -1;
			if(this.hasHonor!=null)
			{
				temp_TL_State[i] = this.hasHonor[i];
			}
		}

		if(data != null)
		{
			temp_TL_State[index] = data.onlyID;
		}else{
			temp_TL_State[index] = -1;
		}

		string hasGyroString = tempHonorWallToString(temp_TL_State);

		MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetChangeGyroWall(hasGyroString, 1));
	}

	public void serverReceive_AddHonorInWall(string hasGyroString){
		// honorWall must already have at least as many slots as the reply has entries.
		string[] args = hasGyroString.Split(',');
		this.hasHonor = new int[args.Length];
		for(int i=args.Length-1;i>=0;i--){
			this.hasHonor[i] =int.Parse(args[i]);
			this.honorWall[i] = getHonorData(this.hasHonor[i]);
		}

		if(save_hasHonor == null)
		{
			save_hasHonor = new int[hasHonor.Length];
			for(int i=0;i<save_hasHonor.Length;i++)
			{
				save_hasHonor[i] = hasHonor[i];
			}
		}else
		{
			// Clearing runs over all slots before setting. An honor moved from slot 0 to slot 1 is
			// first unflagged and then flagged again, so it ends shown.
			for(int i=0;i<hasHonor.Length;i++)
			{
				if(save_hasHonor[i] != -1 && hasHonor[i] != save_hasHonor[i])
				{
					getHonorData(save_hasHonor[i]).isZhanshi = 0;
				}
			}
			for(int i=0;i<hasHonor.Length;i++)
			{
				if(hasHonor[i] != -1 && hasHonor[i] != save_hasHonor[i])
				{
					getHonorData(hasHonor[i]).isZhanshi = 1;
				}

				save_hasHonor[i] = hasHonor[i];
			}
		}
	}

	private string tempHonorWallToString(int[] hasData){
		string wall = string.Empty;
		for(int i=0;i<hasData.Length;i++)
		{
			wall += hasData[i];
			// The separator count follows honorWall's length, which matches hasData when both come
			// from wallMax; [4,-1,7] becomes 4,-1,7.
			if(i < this.honorWall.Length-1)
			{
				wall += ",";
			}
		}

		return wall;
	}

	/// <summary>
	/// 荣誉类
	/// </summary>
	public class Honor{
		public int type;
		public int id;
		public int onlyID;
		public int isZhanshi;
		public string time = string.Empty;

		public Honor(){
		}

		public void setHonor(string str){
			string[] split = str.Split(':');
			this.onlyID = int.Parse(split[0]);
			this.type = int.Parse(split[1]);
			this.id = int.Parse(split[2]);
			this.time = split[3];
		}
	}
}
