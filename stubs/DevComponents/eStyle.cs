// Stand-in for DevComponents DotNetBar: the colour style of its windows, as the 2012 profile stored it.
namespace DevComponents.DotNetBar
{
    public enum eStyle
    {
        Office2010Silver
    }
}
