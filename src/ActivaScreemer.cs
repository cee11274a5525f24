/*
 * Implements a timed defeat as a small state machine in Update, with estado going from 0 to 1 to
 * 2. Once the time since level load reaches TiempoLimite, it switches off the victory objects,
 * switches on the screamer objects and records a closing time. When that closing time passes, it
 * hides the screamer again and quits. Because this runs from Update, it stops counting if its
 * GameObject is deactivated, for example by being listed in the victory script's array.
 */
using UnityEngine;

public class ActivaScreemer : MonoBehaviour {
    private int estado;
    private float tiempoDeCierre;
    private int i;
    private int sizeElementosPorActivar;
    private int sizeElementosPorDesactivar;


    [Space(10f, order = 0)]
    [Tooltip("Tiempo (en SEGUNDOS) que tendra el jugador para completar el juego.", order = 3)]
    [Space(10f, order = 2)]
    [Header("Condiciones para Perder en el juego:", order = 1)]
    public float TiempoLimite = 35f;

    [Space(10f, order = 4)]
    [Tooltip("Objetos que al activarse forman un Screemer.", order = 6)]
    [Header("Si el Jugador Pierde en el juego, activar:", order = 5)]
    public GameObject[] Screemer;

    /// <summary>
    /// The inspector limits the screamer duration to between 1.7 and 12 seconds.
    /// </summary>
    [Range(1.7f, 12, order = 7)]
    [Tooltip("Tiempo (en SEGUNDOS) que permanecera activado el screemer antes de cerrar el juego automaticamente.", order = 8)]
    public float DuracionDelScreemer = 6f;

    [Space(10f, order = 9)]
    [Tooltip("Objetos que se desactivaran de la escena al cumplirse el tiempo limite.", order = 10)]
    public GameObject[] ObjetosDeVictoriaQueSeInhabilitaran;

    private void Start() {
        sizeElementosPorActivar = Screemer.Length;
        sizeElementosPorDesactivar = ObjetosDeVictoriaQueSeInhabilitaran.Length;
    }


    void Update() {
        // With the defaults (35 s limit, 6 s duration), this fires on the first frame at or after
        // 35 s and sets tiempoDeCierre to about 41 s.
        if (estado == 0 && Time.timeSinceLevelLoad >= TiempoLimite) {
            estado = 1;
            tiempoDeCierre = Time.timeSinceLevelLoad + DuracionDelScreemer;

            // The victory objects are disabled before the screamer is shown, so a late trigger
            // entry can no longer reach a deactivated victory point.
            if (sizeElementosPorDesactivar > 0) {
                for (i = 0; i < sizeElementosPorDesactivar; i++) {
                    ObjetosDeVictoriaQueSeInhabilitaran[i].gameObject.SetActive(false);
                }
                Debug.Log("Derrota a los:" + Time.timeSinceLevelLoad + " segundos. \n");
                Debug.Log("Derrota: Punto de victoria OFF \n");
            }
            else {
                Debug.Log("Derrota a los:" + Time.timeSinceLevelLoad + " segundos. \n");
                Debug.Log("Derrota: Punto de victoria INEXISTENTE \n");
            }
            if (sizeElementosPorActivar > 0) {
                for (i = 0; i < sizeElementosPorActivar; i++) {
                    Screemer[i].gameObject.SetActive(true);
                }
                Debug.Log("Derrota: Screemer ON \n");
            }
            else {
                Debug.Log("Derrota: Screemer INEXISTENTE \n");
            }
        }

        // Checked in the same frame as the first block, so the earliest quit is one frame after
        // reaching tiempoDeCierre.
        if (estado == 1 && Time.timeSinceLevelLoad >= tiempoDeCierre) {
            // Moving to state 2 stops both blocks from running again, which matters in the editor,
            // where Application.Quit does nothing and Update keeps running.
            estado = 2;
            // These are the same screamer objects enabled in state 1, hidden again just before
            // quitting.
            if (sizeElementosPorActivar > 0) {
                for (i = 0; i < sizeElementosPorActivar; i++) {
                    Screemer[i].gameObject.SetActive(false);
                }
                Debug.Log("Derrota: Screemer OFF a los \n" + Time.timeSinceLevelLoad + " segundos.");
            }
            Debug.Log("Derrota: Juego terminado a los \n" + Time.timeSinceLevelLoad + " segundos.");
            Application.Quit();
        }
    }
}
