// Stand-in for the JSON helper MiniJSON1: hands on to Mono's JavaScriptSerializer, which gives
// objects as Dictionary<string, object>.
using System.Web.Script.Serialization;

namespace MiniJSON1
{
    public static class Json
    {
        public static object Deserialize(string json) { return new JavaScriptSerializer().DeserializeObject(json); }
    }
}
