// Stand-in for the Unibill billing library: delivers one purchase's answer from the frame loop.
using UnityEngine;

/// <summary>
/// Answers one purchase in its first Update, then deactivates itself.
/// </summary>
public class UnibillerAnswer : MonoBehaviour
{
    public string Id;
    public bool Paid;

    private void Update()
    {
        gameObject.SetActive(false);
        Unibiller.Answer(Id, Paid);
    }
}
