using LitJson;

/// <summary>
/// Http返回 {code, data, context, rest}
/// </summary>
public class HttpResponse
{
    public int code;
    public JsonData data;
    public JsonData context;
    public JsonData rest;
}
