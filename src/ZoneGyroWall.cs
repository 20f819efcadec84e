/*
 * Keeps the display wall. hasGyro holds one iuid per slot and gyroWall the matching owned top.
 * updataWall rebuilds gyroWall, the isZhanshi flags and save_str_hasGyro whenever the slots
 * change. A change goes to the server first and is applied only from the slot string the server
 * returns.
 */
using System.Collections.Generic;

/// <summary>
/// 陀螺室：每个展位放一个陀螺，展位字符串为逗号分隔的陀螺iuid，-1为空展位，例如 "12,-1,7"。
/// </summary>
public class ZoneGyroWall{
	private int[] hasGyro = new int[0];                     //当前展示列表
	private ToupieData[] gyroWall = new ToupieData[0];      //展位上的陀螺
	public string save_str_hasGyro = string.Empty;          //最近一次的展位字符串
	private List<ToupieData> list_Gyro = new List<ToupieData>();    //拥有的陀螺

	public void rest(){
		hasGyro = new int[0];
		gyroWall = new ToupieData[0];
	}

	public void setGyroData(List<ToupieData> list, string wall){
		list_Gyro = list;
		string[] vsd = wall.Split(',');
		hasGyro = new int[vsd.Length];
		for(int i=0;i<vsd.Length;i++)
		{
			// Blank parts become -1 instead of failing; other non-numeric text still throws.
			hasGyro[i] = vsd[i].Trim().Length > 0 ? int.Parse(vsd[i]) : -1;
		}
		updataWall();
	}

	//设置陀螺墙数量，保留已有展位，新展位为空
	public void setWallMax(int num){
		int[] temp = new int[num];
		for(int i=0;i<num;i++)
		{
			// Example: slots {12,-1,7} grown to 5 give {12,-1,7,-1,-1}, and shrunk to 2 give
			// {12,-1}.
			temp[i] = i < hasGyro.Length ? hasGyro[i] : -1;
		}
		hasGyro = temp;
		updataWall();
	}

	public int[] getHasGyro(){
		return hasGyro;
	}

	public ToupieData[] getGyroWall(){
		return gyroWall;
	}

	public List<ToupieData> getList_Gyro(){
		return list_Gyro;
	}

	//将陀螺放到展位(data为null时下架)，服务器返回后才修改本地数据
	public void serverSend_addGyroInWall(int index, ToupieData data){
		// Edits a copy, so the local slots stay as they were until serverReceive_AddGyroInWall
		// applies the reply.
		int[] temp = (int[])hasGyro.Clone();
		temp[index] = data != null ? data.iuid : -1;
		MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetChangeGyroWall(string.Join(",", temp), 0));
	}

	public void serverReceive_AddGyroInWall(string hasGyroString){
		setGyroData(list_Gyro, hasGyroString);
	}

	//按展位找到陀螺并标记展示状态；陀螺已不在列表中的展位置空
	private void updataWall(){
		gyroWall = new ToupieData[hasGyro.Length];
		foreach(ToupieData data in list_Gyro)
		{
			// Clears every owned top's flag first, so a top taken off the wall is no longer
			// marked.
			data.isZhanshi = 0;
		}
		for(int i=0;i<hasGyro.Length;i++)
		{
			gyroWall[i] = list_Gyro.Find(t => t.iuid == hasGyro[i]);
			if(gyroWall[i] != null)
			{
				gyroWall[i].isZhanshi = 1;
			}else{
				hasGyro[i] = -1;
			}
		}
		save_str_hasGyro = string.Join(",", hasGyro);
	}
}
