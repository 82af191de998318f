/*
 * Listens to Unibiller's static success and failure events only while enabled, and passes each
 * result on as (success, id) through its own event.
 */
using System;
using UnityEngine;

namespace VELVADOR
{
    /// <summary>
    /// Hears the billing service's purchase results and passes each, with its item id, to the
    /// subscribers of OnReceivePurchaseState.
    /// </summary>
    public class UnibillerManager : MonoBehaviour
    {
        public event Action<bool, string> OnReceivePurchaseState;

        private void OnEnable()
        {
            Unibiller.onPurchaseSucceeded += onPurchaseSucceeded;
            Unibiller.onPurchaseFailed += onPurchaseFailed;
        }

        /// <summary>
        /// Unhooking here means a disabled or deactivated manager no longer gets results from the
        /// static events.
        /// </summary>
        private void OnDisable()
        {
            Unibiller.onPurchaseSucceeded -= onPurchaseSucceeded;
            Unibiller.onPurchaseFailed -= onPurchaseFailed;
        }

        private void onPurchaseSucceeded(string id)
        {
            ReceivePurchaseState(true, id);
        }

        private void onPurchaseFailed(string id)
        {
            ReceivePurchaseState(false, id);
        }

        private void ReceivePurchaseState(bool success, string id)
        {
            if (OnReceivePurchaseState != null)
                OnReceivePurchaseState(success, id);
        }
    }
}
