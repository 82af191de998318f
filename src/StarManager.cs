using UnityEngine;

namespace VELVADOR
{
    /// <summary>
    /// The player's stars and the most that can be earned.
    /// </summary>
    public class StarManager : MonoBehaviour
    {
        public int MaxStars;
        public int Stars;
    }
}
