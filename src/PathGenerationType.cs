namespace VELVADOR
{
    /// <summary>
    /// How TrafficPath.GeneratePath lays out its nodes.
    /// </summary>
    public enum PathGenerationType
    {
        Simple,
        Complex
    }
}
