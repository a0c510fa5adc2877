/*
 * Declares help lookups: an expression builder URL, and topics opened by number or enum.
 */
namespace BelveNex.Utilities.v11
{
    public interface IHelpManager
    {
        string GetExpressionBuilderHelpUrl();

        void OpenTopic(int helpId);

        void OpenTopic(HelpTopics helpTopic);
    }
}
