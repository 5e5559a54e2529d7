/*
 * Turns a null string into string.Empty, so callers can use the result without a null check.
 */
namespace prileno.cysaNex
{
    public class StringHelper
    {
        public StringHelper()
        {
        }

        public static string ThisOrEmptyString(string CheckForNothing)
        {
            string result;

            // Only null and "" are replaced; whitespace-only input is not empty and comes back
            // unchanged.
            if (string.IsNullOrEmpty(CheckForNothing))
            {
                result = string.Empty;
            }
            else
            {
                result = CheckForNothing;
            }

            return result;
        }
    }
}
