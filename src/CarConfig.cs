namespace VELVADOR
{
    /// <summary>
    /// A car the player can select.
    /// </summary>
    public class CarConfig
    {
        public int UsedCarBonus;
    }
}
