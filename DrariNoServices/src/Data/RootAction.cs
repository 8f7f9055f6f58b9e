/*
 * A do-nothing IRootAction: empty tag and header mean ClientSetup adds no tag header, and leaving
 * does nothing.
 */
namespace DrariNo.Services.Data
{
    public class RootAction : IRootAction
    {
        public string GetRequestTag(string url) =>
            string.Empty;

        public string GetRequestTagHeader() =>
            string.Empty;

        public void LeaveAction()
        {
        }
    }
}
