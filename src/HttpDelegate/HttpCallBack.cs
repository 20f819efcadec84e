/*
 * Callback for an HTTP request, passed a numeric code and the response text.
 */
using UnityEngine;

namespace HttpDelegate
{
    public delegate void HttpCallBack(int code, string result);
}
