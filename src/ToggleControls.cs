/*
 * Settings panel that picks one of three control schemes, saves it and reports it. Awake loads the
 * stored choice and switches on its toggle. Toggle clicks then save each new choice. The OK button
 * passes the current choice to the object tagged MAIN.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleControls : MonoBehaviour {
    public GameObject toggleGSensor;
    public GameObject toggleArrows;
    public GameObject toggleWheel;

    private int controlType;
    private bool isInit = false;

    // Use this for initialization
    void Awake () {
        // get control type
        if (PlayerPrefs.HasKey("ControlType")) {
            // Without a stored key, controlType keeps its default of 0.
            controlType = PlayerPrefs.GetInt("ControlType");
        }
        // A stored value such as 5 or -1 falls back to 0.
        if (controlType > 2|| controlType < 0) {
            controlType = 0; // Default is G-sensor
        }

        // Set value to toggle
        switch (controlType) {
            case 0: // G-sensor
                toggleGSensor.GetComponent<Toggle>().isOn = true;
                break;
            case 1: // Arrows
                toggleArrows.GetComponent<Toggle>().isOn = true;
                break;
            case 2: // Wheel
                toggleWheel.GetComponent<Toggle>().isOn = true;
                break;
         }
        // Set last, so any OnSelectControls call made before this point is ignored and nothing is
        // saved.
        isInit = true;
    }

    // Toggle click
    public void OnSelectControls(int type) {
        if (isInit) {
            // Out-of-range types are saved as 0.
            if (type > 2 || type < 0) {
                type = 0; // Default value
            }
            PlayerPrefs.SetInt("ControlType", type); // Save value
            controlType = type;
        }
    }

    // Accept button
    public void OnBtnOkSelectedControls() {
        GameObject goMain = GameObject.FindGameObjectWithTag("MAIN");
        // DontRequireReceiver means no error is raised if nothing on that object handles
        // SetControlType.
        goMain.SendMessage("SetControlType", controlType, SendMessageOptions.DontRequireReceiver);
    }
}
