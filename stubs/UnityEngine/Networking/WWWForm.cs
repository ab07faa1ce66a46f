// Stand-in for UnityEngine.WWWForm (there is no network here, so no form is ever sent): fields and
// files are accepted and dropped.
namespace UnityEngine
{
    public class WWWForm
    {
        public void AddField(string fieldName, string value)
        {
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
        }
    }
}
