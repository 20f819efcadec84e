// Stands in for the JsonData.Contains(string) member of the LitJson build the game was made with; the rest is the LitJson package.
namespace LitJson
{
    public static class JsonDataExtensions
    {
        /// <summary>Whether this is an object holding the key.</summary>
        public static bool Contains(this JsonData data, string key) { return data.IsObject && data.ContainsKey(key); }
    }
}
