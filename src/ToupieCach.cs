/*
 * Plain record of four integers, named after the keys in its JSON sample.
 */
using LitJson;
using UnityEngine;

public class ToupieCach
{
    //{"iuid":1,"gyroexp":200,"gyrolevel":2,"advance":0}  
    public int iuid;
    public int gyroexp;
    public int gyrolevel;
    public int advance;
}
