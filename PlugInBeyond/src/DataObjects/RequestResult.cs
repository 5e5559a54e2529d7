/*
 * Carries the id of a request; 0 until assigned.
 */
namespace PlugInBeyond.DataObjects
{
    public class RequestResult
    {
        public int RequestID;
    }
}
