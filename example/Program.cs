/*
 * Runs four scenes in turn, each after EngineLoop.Reset has cleared the one before. A factory from
 * the *Scene classes builds the objects, Run or Step advances time in FrameTime frames, and the
 * console gets the values the scripts leave behind. The Random seed is set only once, in Main, and
 * Reset does not set it again, so the two traffic runs draw from one continuing sequence.
 */
using System;
using System.Linq;
using UnityEngine;

namespace VELVADOR
{
    /// <summary>
    /// Plays the host's part: builds each screen's scene, steps the frame loop and prints what
    /// the scripts did.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Each Step advances Time.time by this much, so a simulated second is ten frames and
        /// Run(100) is about a thousand.
        /// </summary>
        public const float FrameTime = 0.1f;

        public static void Main()
        {
            UnityEngine.Random.seed = 7;
            RunSummary();
            RunStore();
            RunTraffic(true);
            RunTraffic(false);
        }

        public static void Run(float seconds)
        {
            // The frame count comes from adding 0.1f to a float until it reaches seconds; 0.1f is
            // not exact, so the sum can land just short of or past a whole value and change the
            // count by one.
            for (float t = 0; t < seconds; t += FrameTime)
                EngineLoop.Step(FrameTime);
        }

        private static void RunSummary()
        {
            EngineLoop.Reset();
            Console.WriteLine("== Summary");
            var summary = SummaryScene.Create();
            Run(100);
            Console.WriteLine(summary.AchievementsTextUpdate.ScoreText.text);
            Console.WriteLine(summary.RaceTimeTextUpdate.ScoreText.text);
            Console.WriteLine(summary.UsedCarsTextUpdate.ScoreText.text);
            Console.WriteLine(summary.PickupsTextUpdate.ScoreText.text);
            Console.WriteLine(summary.StarsTextUpdate.ScoreText.text);
            Console.WriteLine(summary.TotalScoreUpdate.ScoreText.text);
            // The release is seen only during the next Step, which clears released keys at its
            // end. Reset set loadedLevelName to null, so the line prints nothing after the colon
            // unless some script called LoadLevel.
            EngineLoop.ReleaseKey(KeyCode.Escape);
            EngineLoop.Step(FrameTime);
            Console.WriteLine("Escape asks for level: " + Application.loadedLevelName);
        }

        private static void RunStore()
        {
            EngineLoop.Reset();
            Console.WriteLine("== Store");
            var store = StoreScene.Create();
            // The Billing object was created active, so its OnEnable has already hooked it to
            // Unibiller before this handler is added.
            store.Manager.OnReceivePurchaseState += (success, id) =>
                Console.WriteLine("Purchase answer for " + id + ": " + (success ? "paid" : "unpaid"));
            store.gameObject.SetActive(true);

            EngineLoop.Step(FrameTime);
            Console.WriteLine("Tap during the scale-in, at scale " + store.transform.localScale);
            store.BtnHandler(0);
            Run(3);
            Console.WriteLine("Tap at full size " + store.transform.localScale + ", blur shown: " +
                              store.BlurObject.activeSelf);
            store.BtnHandler(0);
            Run(1);
            Console.WriteLine("Taps are taken again:");
            store.BtnHandler(1);
            Run(1);
            store.Dismiss();
            Run(10);
            Console.WriteLine("Dismissed; panel active: " + store.gameObject.activeSelf);
        }

        private static void RunTraffic(bool staticWaypoints)
        {
            EngineLoop.Reset();
            Console.WriteLine(staticWaypoints ? "== Traffic, static waypoints" : "== Traffic, generated path");
            var manager = TrafficScene.Create(staticWaypoints);
            // The road's waypoints run from z 10 to 100, so the target starts 30 units before the
            // first one.
            manager.Target.position = new Vector3(0, 0, -20);

            // The target drives along the road at 8 units a second, faster than the cars.
            for (int frame = 1; frame <= 250; frame++)
            {
                // 0.8 units a frame; after 250 frames the target has moved 200 units, to about z
                // 180, well past the last waypoint.
                manager.Target.position += new Vector3(0, 0, 8 * FrameTime);
                EngineLoop.Step(FrameTime);
                // Every 25 frames, that is every 2.5 simulated seconds or 20 units of travel,
                // giving ten lines.
                if (frame % 25 == 0)
                {
                    var cars = TrafficScene.ActiveCars(manager).Select(a => a.transform.position.ToString());
                    Console.WriteLine("Target at " + manager.Target.position + ", cars on the road: " +
                                      string.Join(" ", cars));
                }
            }
            Console.WriteLine("Cars not back in the pool once the target has moved on: " + TrafficScene.ActiveCars(manager).Length);
        }
    }
}
