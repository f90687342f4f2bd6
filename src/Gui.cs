/*
 * Unity behaviours for a camera scene and its menus. Each GUI lays out on a virtual 800x480 canvas
 * that is scaled to the real screen. In BOTONERACAMARA, a button toggles the camera zoom. While
 * zoomed, a trigger button raises static flags. SONIDOcamara and escupidorSangre poll those flags
 * in Update, clear them, and then play a sound or spawn one of three blood prefabs.
 * tiempoVidaSangre removes a spawned object after 1.5 s, and webcamText shows the device camera on
 * its renderer's material.
 */
using UnityEngine;

public class Gui : MonoBehaviour {
    public GUISkin menuSkin;
    public float areaWidth, areaHeight;
    public Texture2D logoEmpresa;
    public bool habilitoLogo;
    public float aparecerEnSegundos, contadorAparecer;
    public virtual void Start() { }
    public virtual void Update() {
        contadorAparecer = contadorAparecer + Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
    }
    public virtual void OnGUI() {
        // On a 1600x960 screen rx = ry = 2, so the Quit button at (200,300) sized 200x80 draws at
        // (400,600) sized 400x160.
        float rx = Screen.width / 800f;
        float ry = Screen.height / 480f;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
        GUI.skin = menuSkin;
        // Both Screen terms are multiplied by zero, so the area starts at (-0.5*rx, -0.05*ry), and
        // GUI.matrix then scales that again.
        float grupoX = Screen.width * 0 - rx * 0.5f;
        float grupoY = Screen.height * 0 - ry * 0.05f;
        GUILayout.BeginArea(new Rect(grupoX, grupoY, areaWidth, areaHeight));
        // The logo and Quit button stay hidden until the time summed in Update passes
        // aparecerEnSegundos.
        if (contadorAparecer > aparecerEnSegundos) {
            if (habilitoLogo) GUI.DrawTexture(new Rect(250, 100, logoEmpresa.width, logoEmpresa.height), logoEmpresa, ScaleMode.ScaleToFit);
            if (GUI.Button(new Rect(200, 300, 200, 80), "Quit")) Application.Quit();
        }
        GUILayout.EndArea();
    }
}

public class BOTONERACAMARA : MonoBehaviour {
    public GUISkin menuSkin;
    public float areaWidth, areaHeight;
    public Texture2D miraLejos, mira, boton, botonHab, gatillo;
    /// <summary>
    /// 0 is the wide view with the zoom button; 1 is the zoomed view with the unzoom and trigger
    /// buttons.
    /// </summary>
    public int estadoMira;
    public virtual void Start() {
        estadoMira = 0;
    }
    public virtual void OnGUI() {
        float rx = Screen.width / 800f;
        float ry = Screen.height / 480f;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
        GUI.skin = menuSkin;
        float grupoX = Screen.width * 0 - rx * 0.5f;
        float grupoY = Screen.height * 0 - ry * 0.05f;
        GUILayout.BeginArea(new Rect(grupoX, grupoY, areaWidth, areaHeight));
        // The two state checks run in sequence, so a press that sets state 1 here also draws the
        // zoomed view in the same OnGUI pass.
        if (estadoMira == 0) {
            GUI.DrawTexture(new Rect(0, 0, miraLejos.width, miraLejos.height), miraLejos, ScaleMode.ScaleToFit);
            if (GUI.Button(new Rect(50, 360, boton.width * 0.9f, boton.height * 0.9f), boton, GUIStyle.none)) {
                estadoMira = 1;
                this.camera.fieldOfView = 20;
            }
        }
        if (estadoMira == 1) {
            GUI.DrawTexture(new Rect(0, 0, mira.width, mira.height), mira, ScaleMode.ScaleToFit);
            if (GUI.Button(new Rect(50, 350, botonHab.width, botonHab.height), botonHab, GUIStyle.none)) {
                estadoMira = 0;
                this.camera.fieldOfView = 60;
            }
            if (GUI.Button(new Rect(620, 350, gatillo.width, gatillo.height), gatillo, GUIStyle.none)) {
                // Both flags are read on the listeners' next Update, so several presses before
                // then produce one sound and one spawn.
                SONIDOcamara.hayDisparo = true;
                escupidorSangre.tirarSangre = true;
            }
        }
        GUILayout.EndArea();
    }
    public virtual void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel("publicidad2013");
    }
}

public class SONIDOcamara : MonoBehaviour {
    // Raised by other scripts, as BOTONERACAMARA raises hayDisparo.
    public static bool hayDisparo, haymuerte;
    public AudioClip disparo, muerte;
    public virtual void Start() { }
    public virtual void Update() {
        // Clearing the flag before playing means each raise plays the clip once.
        if (hayDisparo == true) {
            hayDisparo = false;
            this.audio.PlayOneShot(disparo);
        }
        if (haymuerte == true) {
            haymuerte = false;
            this.audio.PlayOneShot(muerte);
        }
    }
}

public class escupidorSangre : MonoBehaviour {
    public static bool tirarSangre;
    public GameObject sangre, sangre1, sangre2;
    public int tipoSangre;
    public virtual void Start() {
        tipoSangre = 0;
    }
    public virtual void Update() {
        if (tirarSangre == true) {
            tirarSangre = false;
            // Successive shots count 1, 2, 3 and then reset to 0, so the fourth shot spawns sangre
            // again.
            tipoSangre ++;
            if (tipoSangre == 1) {
                GameObject sangree = (GameObject) Instantiate(sangre, this.transform.position, this.transform.rotation);
                sangree.name = "sangree";
            }
            if (tipoSangre == 2) {
                GameObject sangree1 = (GameObject) Instantiate(sangre1, this.transform.position, this.transform.rotation);
                sangree1.name = "sangree1";
            }
            if (tipoSangre == 3) {
                GameObject sangree2 = (GameObject) Instantiate(sangre2, this.transform.position, this.transform.rotation);
                sangree2.name = "sangree2";
                tipoSangre = 0;
            }
        }
    }
}

public class tiempoVidaSangre : MonoBehaviour {
    /// <summary>
    /// Lifetime starts from the inspector value; a start of 1.0 destroys the object after about 0.5
    /// s.
    /// </summary>
    public float floatV;
    public virtual void Start() {
    }
    public virtual void Update() {
        floatV = floatV + Time.deltaTime;
        if (floatV > 1.5f) Destroy(this.gameObject);
    }
}

public class webcamText : MonoBehaviour {
    public WebCamTexture webcamTexture;
    public virtual void Start() {
        // The parameterless constructor uses the default camera device.
        webcamTexture = new WebCamTexture();
        this.renderer.material.mainTexture = webcamTexture;
        webcamTexture.Play();
    }
    public virtual void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
    }
}
