using UnityEngine;

namespace VELVADOR
{
    /// <summary>
    /// The game's levels in order and the current one.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        public string[] Levels;
        public int CurrentLevel;

        public bool CheckForLastLevel()
        {
            return CurrentLevel == Levels.Length - 1;
        }

        public void LoadNextLevel()
        {
            CurrentLevel++;
            Application.LoadLevel(Levels[CurrentLevel]);
        }
    }
}
