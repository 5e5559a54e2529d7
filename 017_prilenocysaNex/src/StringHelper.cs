namespace prileno.cysaNex
{
    public class StringHelper
    {
        public StringHelper()
        {
        }

        /// <summary>
        /// Returns string.Empty for both null and empty input, so callers never get null back; any
        /// other string, including whitespace, is returned as it stands.
        /// </summary>
        public static string ThisOrEmptyString(string CheckForNothing)
        {
            string ThisOrEmptyString;

            if (string.IsNullOrEmpty(CheckForNothing))
            {
                ThisOrEmptyString = string.Empty;
            }
            else
            {
                ThisOrEmptyString = CheckForNothing;
            }

            return ThisOrEmptyString;
        }
    }
}
