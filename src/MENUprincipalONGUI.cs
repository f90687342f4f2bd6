/*
 * Shows an accept button and a skip button over a timed screen. Accepting activates propaLeadbolt,
 * stores 25 under "estadoP", and leaves for LuegoIrA after 1.5 s. Skipping leaves at once, and the
 * screen also leaves on its own after 25 s; Escape loads "publicidad2013" instead.
 */
using UnityEngine;

public class MENUprincipalONGUI : MonoBehaviour {
    public GUISkin menuSkin;
    public float areaWidth, areaHeight;
    public Texture2D acepto, skip;
    public GameObject propaLeadbolt;
    public string LuegoIrA;
    public bool BotonPrendido, habilitoSalida;
    public float contTiempo, contadorFloat1;
    /// <summary>
    /// Starts with the accept button shown; Update hides it when the stored value is already 25.
    /// </summary>
    public MENUprincipalONGUI() {
        BotonPrendido = true;
    }
    public virtual void Start() { }
    public virtual void OnGUI() {
        float rx = Screen.width / 800f;
        float ry = Screen.height / 480f;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
        GUI.skin = menuSkin;
        // The area begins near 5% of the width and 55% of the height, and is then scaled again by
        // GUI.matrix.
        float grupoX = Screen.width * 0.05f - rx * 0.5f;
        float grupoY = Screen.height * 0.55f - ry * 0.5f;
        GUILayout.BeginArea(new Rect(grupoX, grupoY, areaWidth, areaHeight));
        if (BotonPrendido == true) if (GUI.Button(new Rect(400, 120, acepto.width, acepto.height), acepto, GUIStyle.none)) {
            propaLeadbolt.SetActiveRecursively(true);
            // The stored 25 persists, so Update leaves this screen after 1.5 s and skips it on later
            // visits.
            PlayerPrefs.SetInt("estadoP", 25);
            habilitoSalida = true;
        }
        if (GUI.Button(new Rect(100, 120, skip.width, skip.height), skip, GUIStyle.none)) Application.LoadLevel(LuegoIrA);
        GUILayout.EndArea();
    }
    public virtual void Update() {
        contTiempo = contTiempo + Time.deltaTime;
        // This 25 s limit applies whether or not any button was pressed.
        if (contTiempo > 25) Application.LoadLevel(LuegoIrA);
        if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel("publicidad2013");
        // The habilitoSalida check keeps an accept from this visit on the 1.5 s delay instead of
        // leaving on the next frame.
        if (PlayerPrefs.GetInt("estadoP") == 25 && habilitoSalida == false) {
            BotonPrendido = false;
            Application.LoadLevel(LuegoIrA);
        }
        if (habilitoSalida == true) {
            contadorFloat1 = contadorFloat1 + Time.deltaTime;
            if (contadorFloat1 > 1.5f) Application.LoadLevel(LuegoIrA);
        }
    }
}
