namespace DataBaseSpace
{
    /// <summary>
    /// Holder of shared parameters that the common reward and scroll widgets import statically;
    /// they use none of its members yet.
    /// </summary>
    public static class ParameterDate
    {
    }
}
