/*
 * Runs a single-object screamer timer driven from Update. After ContarHasta seconds since level
 * load, it shows the first child of this transform. After a further DuracionScreemer seconds, it
 * hides that child and quits.
 */
using UnityEngine;

public class Old_script_Screemer : MonoBehaviour {
    private int estado;
    private float tiempoDeCierre;
    private Transform hijo;

    [TextArea (4, 14, order = 0)]
    public string Instrucciones = "En CONTAR HASTA ingresa el tiempo (en segundos) que tendra el jugador para completar el nivel antes de que aparesca el screemer en pantalla y termine la partida. \n\nEn DURACION especifica cuanto tiempo se mostrara dicho screemer en pantalla antes de cerrar el juego automaticamente.";

    [Tooltip("Tiempo que tendra el jugador para completar el juego antes de que aparesca el Screemer.", order = 2)]
    [Space(20f, order = 1)]
    public float ContarHasta = 100f;

    [Range(1.7f, 12f, order = 4)]
    [Tooltip("Tiempo que se mostrara el screemer en pantalla antes de cerrar el juego.", order = 5)]
    [Space (20f, order = 3)]
    public float DuracionScreemer = 6f;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // With the defaults, the child appears at 100 s and the quit happens on the first frame at
        // or after 106 s.
        if (estado == 0 && Time.timeSinceLevelLoad >= ContarHasta) {
            estado = 1;
            tiempoDeCierre = Time.timeSinceLevelLoad + DuracionScreemer;
            // Needs at least one child under this transform. The reference is kept so state 1 can
            // hide the same object later.
            hijo = this.transform.GetChild(0);
            hijo.gameObject.SetActive(true);
            Debug.Log("Imagen con sonido activada a los \n" + Time.timeSinceLevelLoad + " segundos.");
        }
        if (estado == 1 && Time.timeSinceLevelLoad >= tiempoDeCierre) {
            estado = 2;
            Debug.Log("Juego terminado a los \n" + Time.timeSinceLevelLoad + " segundos.");
            hijo.gameObject.SetActive(false);
            Application.Quit();
        }
    }
}
