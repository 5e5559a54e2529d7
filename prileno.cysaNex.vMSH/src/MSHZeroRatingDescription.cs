/*
 * Holds one reason entry as a pair of strings. It is the element type of a host rating's info,
 * warning, zero-rating and deployment-error lists.
 */
namespace prileno.cysaNex.vMSH
{
    public class MSHZeroRatingDescription
    {
        private string _Description;
        private string _ErrorInfo;

        /// <summary>
        /// Both strings start null until set.
        /// </summary>
        public MSHZeroRatingDescription()
        {
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string ErrorInfo
        {
            get { return _ErrorInfo; }
            set { _ErrorInfo = value; }
        }
    }
}
