using UnityEngine;

namespace VELVADOR
{
    /// <summary>
    /// Builds the shop panel as its scene would, inactive until it is opened.
    /// </summary>
    public static class StoreScene
    {
        public static Store Create()
        {
            var panel = new GameObject("Store");
            panel.SetActive(false);

            var store = panel.AddComponent<Store>();
            store.Manager = new GameObject("Billing").AddComponent<UnibillerManager>();
            store.Items = new[] { new PurchaseItem { ID = "coins_small" }, new PurchaseItem { ID = "coins_large" } };
            store.AnimationSpeed = 1;
            store.BlurObject = new GameObject("Blur");
            return store;
        }
    }
}
