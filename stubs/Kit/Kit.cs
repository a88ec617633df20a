// Stand-ins for the HR_ and RCC_ classes of the car-game kit that the scripts build on (not in this
// project): MonoBehaviours with the members that the scripts use, nothing more.
using UnityEngine;

public class HR_TrafficCar : MonoBehaviour
{
    public GameObject[] isiklar;
}

public class HR_GamePlayHandler : MonoBehaviour
{
    public bool finnish;
}

public class HR_MainMenuHandler : MonoBehaviour
{
    public GameObject select_alt_bos;
    public int ekran;

    /// <summary>Loads that scene.</summary>
    public void SelectScene(int levelIndex) => Application.LoadLevel(levelIndex);
}

public class HR_PlayerHandler : MonoBehaviour { }

public class HR_ModApplier : MonoBehaviour
{
    public GameObject bodyRenderer;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float _gasInput;
    public float _brakeInput;
    public bool canControl;
    public bool engineRunning;
}

public class RCCCarCamera : MonoBehaviour { }
