using UnityEngine;

namespace VELVADOR
{
    /// <summary>
    /// Loads the garage and the main menu.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public string GarageLevel = "Garage";
        public string MainMenuLevel = "MainMenu";

        public void ReturnToGarage()
        {
            Application.LoadLevel(GarageLevel);
        }

        public void ReturnToMainMenu()
        {
            Application.LoadLevel(MainMenuLevel);
        }
    }
}
