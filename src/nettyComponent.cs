/*
 * Scene hook for the shared nettyClient. Start creates or fetches it for the configured IP and
 * port, Escape closes it, and Space sends 1000 test messages in one frame.
 */
using UnityEngine;

public class nettyComponent : MonoBehaviour
{
    private nettyClient client;
    public string IP = "192.168.1.105";
    public int Port = 9550;

    void Start()
    {
        client = nettyClient.GetInstance(IP,Port);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            client.Closed();
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            for (int i = 0; i < 1000; i++)
            {
                 client.SendMessage("测试");
            }
        }      
    }
    
}
