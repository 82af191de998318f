using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace VELVADOR
{
    /// <summary>
    /// The shop panel with the billing stand-in, through the frame loop.
    /// </summary>
    public class StoreTests
    {
        private readonly Store store;
        private readonly List<string> answers = new List<string>();

        public StoreTests()
        {
            EngineLoop.Reset();
            store = StoreScene.Create();
            store.Manager.OnReceivePurchaseState += (success, id) => answers.Add(success + " " + id);
            store.gameObject.SetActive(true);
        }

        [Fact]
        public void PanelScalesInTakesOneTapPerAnswerAndScalesOut()
        {
            EngineLoop.Step(Program.FrameTime);
            // A tap before the panel has scaled in gives no answer, as the empty list after the
            // run shows.
            store.BtnHandler(0);
            Program.Run(3);
            Assert.Empty(answers);
            Assert.Equal(new Vector3(1, 1, 1), store.transform.localScale);
            Assert.True(store.BlurObject.activeSelf);

            store.BtnHandler(1);
            // The second tap adds no second answer: only one coins_large line follows the frame.
            store.BtnHandler(1);
            EngineLoop.Step(Program.FrameTime);
            Assert.Equal(new[] { "False coins_large" }, answers);

            store.BtnHandler(0);
            EngineLoop.Step(Program.FrameTime);
            Assert.Equal(new[] { "False coins_large", "False coins_small" }, answers);

            // Dismiss clears the blur at once, but the scale-out to zero and the deactivation only
            // finish over the frames run after it.
            store.Dismiss();
            Assert.False(store.BlurObject.activeSelf);
            Program.Run(10);
            Assert.Equal(new Vector3(0, 0, 0), store.transform.localScale);
            Assert.False(store.gameObject.activeSelf);
        }

        [Fact]
        public void APaidAnswerReachesTheStoreAsASuccess()
        {
            Program.Run(3);
            Unibiller.AnswerNextPurchasePaid();
            store.BtnHandler(0);
            EngineLoop.Step(Program.FrameTime);

            Assert.Equal(new[] { "True coins_small" }, answers);
        }
    }
}
