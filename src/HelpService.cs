/*
 * Exposes the static HelpManager through the IHelpManager interface, forwarding each call
 * unchanged and holding no state.
 */
namespace BelveNex.Utilities.v11
{
    public class HelpService : IHelpManager
    {
        public string GetExpressionBuilderHelpUrl()
        {
            return HelpManager.GetExpressionBuilderHelpURL();
        }

        public void OpenTopic(int helpId)
        {
            HelpManager.OpenTopic(helpId);
        }

        public void OpenTopic(HelpTopics helpTopic)
        {
            HelpManager.OpenTopic(helpTopic);
        }
    }
}
