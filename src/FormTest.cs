/*
 * Round-trips a People object through LitJson when the Test button is pressed: it serialises it to
 * JSON, logs the text, then parses the text back into a second object. The constructor puts five
 * copies of the list argument into strList, so the last log line ends with that list count, read
 * from the parsed copy.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class FormTest : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnGUI()
    {
        if (GUILayout.Button("Test"))
    	{
            People people = new People("name","testpass",38,"list");
            
            string json = JsonMapper.ToJson(people);
            Debug.Log(json);

            People people1 = JsonMapper.ToObject<People>(json);
            Debug.Log(people.name + ":::" + people.pass + ":::" + people.age + ":::" + people1.strList.Count);
            
        }
    }

    public class People
    {
        public string name;
        public string pass ;
        public int  age;
        public List<string> strList = new List<string>();

        /// <summary>
        /// The parameterless constructor is what JsonMapper.ToObject&lt;People&gt; uses to create
        /// the object before it fills in the fields.
        /// </summary>
        public People()
        {

        }

        public People(string name, string pass, int age, string list)
        {
            this.name = name;
            this.pass = pass;
            this.age = age;
            for (int i = 0; i < 5; i++)
            {
                strList.Add(list);
            }
            Debug.Log(strList.Count);
        }

        
    }
}
