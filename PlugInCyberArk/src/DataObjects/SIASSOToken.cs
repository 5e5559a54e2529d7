/*
 * Pairs a Token with its Metadata; either stays null until assigned.
 */
namespace PlugInCyberArk.DataObjects
{
    public class SIASSOToken
    {
        public Token token
        {
            get; set;
        }

        public Metadata metadata
        {
            get; set;
        }
    }
}
