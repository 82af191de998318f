using System;

namespace VELVADOR
{
    /// <summary>
    /// An item for sale, with the ID the billing service knows it by.
    /// </summary>
    [Serializable]
    public class PurchaseItem
    {
        public string ID;
    }
}
