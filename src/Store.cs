/*
 * A shop panel that scales in from zero when enabled and starts one Unibiller purchase at a time
 * from button presses. On Dismiss it scales back out and deactivates itself. OnEnable subscribes
 * to Manager's purchase-state event and starts the grow animation. Update then drives AnimateIn or
 * AnimateOut each frame. The isEnabled flag blocks BtnHandler until the grow finishes and while a
 * purchase request is outstanding.
 */
using UnityEngine;

namespace VELVADOR
{
    public class Store : MonoBehaviour
    {
        public UnibillerManager Manager;
        public PurchaseItem[] Items;
        public bool DEBUG;
        public string DeveloperPayload;
        public float AnimationSpeed;
        public GameObject BlurObject;

        /// <summary>
        /// False until AnimateIn reaches full scale. Each BtnHandler request clears it, and any
        /// purchase result sets it again, so button presses are ignored while a request is pending.
        /// </summary>
        private bool isEnabled;

        private bool animateIn;
        private bool animateOut;
        private float max = 1.0F;
        private float min;
        private Transform thisTransform;
        private Vector3 scaleMin = new Vector3(0, 0, 0);
        private Vector3 scaleMax = new Vector3(1, 1, 1);
        private Vector3 scale;
        private float startTime;
        private float journeyLength;

        private void Awake()
        {
            thisTransform = transform;
            // The panel starts at zero scale and hidden. The blur is shown only once AnimateIn
            // passes 0.8 scale.
            thisTransform.localScale = scaleMin;
            BlurObject.SetActive(false);
        }

        private void Start()
        {
        }

        private void OnEnable()
        {
            // This is paired with the unsubscribe in OnDisable. A panel deactivated by
            // DontNeedAnymore therefore stops receiving purchase results.
            Manager.OnReceivePurchaseState += onReceivePurchaseState;
            FetchIAPInformation();
            PlayAnim();
        }

        private void OnDisable()
        {
            Manager.OnReceivePurchaseState -= onReceivePurchaseState;
        }

        private void PlayAnim()
        {
            startTime = Time.time;
            // The distance from (0,0,0) to (1,1,1) is the square root of 3, about 1.732. Both
            // animations divide by it.
            journeyLength = Vector3.Distance(scaleMin, scaleMax);
            animateIn = true;
        }

        private void onReceivePurchaseState(bool succes, string id)
        {
            if (DEBUG)
                Debug.Log("Purchase with id: " + id + " is succes: " + succes);

            // The buttons are re-enabled whether the purchase succeeded or not.
            isEnabled = true;
        }

        private void FetchIAPInformation()
        {
            if (Items == null || Items.Length <= 0)
                return;
        }

        /// <summary>
        /// i indexes Items, as wired on each UI button. Presses are dropped while isEnabled is
        /// false.
        /// </summary>
        public void BtnHandler(int i)
        {
            if (!isEnabled)
                return;

            Unibiller.initiatePurchase(Items[i].ID, string.Empty);
            isEnabled = false;
        }

        public void Dismiss()
        {
            BlurObject.SetActive(false);
            // Dismiss does not reset startTime. AnimateOut therefore measures elapsed time from
            // when PlayAnim last ran.
            animateOut = true;
        }

        private void Update()
        {
            if (animateIn)
                AnimateIn();

            if (animateOut)
                AnimateOut();
        }

        private void ReadyToUse()
        {
            isEnabled = true;
        }

        private void DontNeedAnymore()
        {
            gameObject.SetActive(false);
        }

        private void AnimateIn()
        {
            scale = scaleMax;

            // Example: with AnimationSpeed 2, after 0.5 s distCovered is 1 and fracJourney is
            // about 0.577. It reaches 1 after about 0.866 s.
            var distCovered = (Time.time - startTime) * AnimationSpeed;
            var fracJourney = distCovered / journeyLength;

            // The lerp starts from the current scale, so each frame covers a growing fraction of
            // what remains. Once fracJourney reaches 1, Lerp clamps and returns scaleMax exactly,
            // which lets the equality test below end the animation.
            thisTransform.localScale = Vector3.Lerp(thisTransform.localScale, scale, fracJourney);

            if (thisTransform.localScale.x >= 0.8f)
                BlurObject.SetActive(true);

            if (thisTransform.localScale == scale)
            {
                animateIn = false;
                ReadyToUse();
            }
        }

        private void AnimateOut()
        {
            scale = scaleMin;

            // Shrinking runs at a tenth of AnimationSpeed. With AnimationSpeed 2 the fraction
            // grows by about 0.115 per second of elapsed time.
            var distCovered = (Time.time - startTime) * (AnimationSpeed/10);
            var fracJourney = distCovered / journeyLength;

            thisTransform.localScale = Vector3.Lerp(thisTransform.localScale, scale, fracJourney);

            if (thisTransform.localScale == scale)
            {
                animateOut = false;
                // Deactivation comes half a second after the scale reaches zero. It also triggers
                // OnDisable and so unsubscribes from purchase results.
                Invoke("DontNeedAnymore", 0.5f);
            }
        }
    }
}
