using UnityEngine;

/// <summary>
/// The back key (Escape) asks before quitting the game. LaunchStage adds it to the MainGame object.
/// </summary>
public class ApplicationQuit : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MessageBox.ShowMessage("Quit the game?", (isOk) =>
            {
                if (isOk)
                    Application.Quit();
            });
        }
    }
}
