/*
 * A plain holder for a prop's factor and power vector.
 */
using UnityEngine;

public class Prop{
	private float _factor;
	private Vector3 _power;
	
	public Prop(float facotr,Vector3 power){
		factor=facotr;
		this.power=power;
	}
	
	public float factor{
		set{_factor=value;}
		get{return _factor;}
	}
	public Vector3 power{
		set{_power=value;}
		get{return _power;}
	}
}
