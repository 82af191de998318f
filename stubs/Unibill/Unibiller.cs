// Stand-in for the Unibill billing library: no billing service is reached. Every purchase is
// answered unpaid on a later frame of the engine's frame loop; only a test's own call to
// AnswerNextPurchasePaid makes one answer paid.
using System;
using UnityEngine;

/// <summary>
/// Starts purchases and reports each one's result, with its item id, through its events.
/// </summary>
public static class Unibiller
{
    private static bool answerNextPaid;

    public static event Action<string> onPurchaseSucceeded;
    public static event Action<string> onPurchaseFailed;

    public static void initiatePurchase(string id, string developerPayload)
    {
        var answer = new GameObject("Unibiller purchase " + id).AddComponent<UnibillerAnswer>();
        answer.Id = id;
        answer.Paid = answerNextPaid;
        answerNextPaid = false;
    }

    /// <summary>
    /// For tests only: the next purchase is answered paid.
    /// </summary>
    public static void AnswerNextPurchasePaid()
    {
        answerNextPaid = true;
    }

    internal static void Answer(string id, bool paid)
    {
        var handler = paid ? onPurchaseSucceeded : onPurchaseFailed;
        if (handler != null)
            handler(id);
    }
}
