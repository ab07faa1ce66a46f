// Stand-in for UnityEngine.WWW (there is no network here): a download is done one frame after it
// starts and ends with the error "no network" and no texture. It is a CustomYieldInstruction, so a
// coroutine that yields it waits that frame.
namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private readonly int startFrame;

        public WWW(string url)
        {
            startFrame = Time.frameCount;
        }

        public bool isDone
        {
            get { return Time.frameCount > startFrame; }
        }

        public string error
        {
            get { return isDone ? "no network" : null; }
        }

        // Nothing is ever downloaded, so there is no texture to make.
        public Texture2D texture
        {
            get { return null; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }
    }
}
