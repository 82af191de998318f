using UnityEngine;

namespace VELVADOR
{
    /// <summary>
    /// The selected car and the score given for each point of its used-car bonus.
    /// </summary>
    public class CarManager : MonoBehaviour
    {
        public CarConfig CurrentSelectedCar;
        public int UsedCarBonusScore;

        public int GetUsedCarBonusScore()
        {
            return UsedCarBonusScore;
        }
    }
}
