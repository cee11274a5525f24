/*
 * Acts as a victory point that responds to the first collider entering this object's trigger.
 * Start caches the lengths of both object arrays. OnTriggerEnter then uses a one-shot flag to
 * write the elapsed time into a Text, turn off the defeat objects and turn on the victory objects.
 * Update runs independently and quits the application whenever the configured key is held, whether
 * or not victory happened.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivaPantallaVictoria : MonoBehaviour {
    /// <summary>
    /// Starts at 0 by default and is set to 1 on the first trigger entry, so every later entry is
    /// ignored.
    /// </summary>
    private int estado;
    private int i;
    private int sizeElementosPorActivar;
    private int sizeElementosPorDesactivar;

    [Space(20f, order = 1)]
    [Header("Si el jugador llega al punto de Victoria:", order = 2)]
    public GameObject[] ActivarEstosObjetosDeVictoria;

    [Tooltip("Aqui (en un objeto con un componente 'Text') se imprimira el tiempo que le costo al jugador completar el juego.", order = 3)]
    public Text ImprimirTiempoEn;

    [Space(10f, order = 4)]
    public GameObject[] DetenerEstosObjetosDeDerrota;

    [Space(10f, order = 0)]
    public string TeclaParaQuitarElJuego = "escape";

    private void Start() {
        // Lengths are read once here, so OnTriggerEnter assumes the arrays keep these sizes after
        // Start.
        sizeElementosPorActivar = ActivarEstosObjetosDeVictoria.Length;
        sizeElementosPorDesactivar = DetenerEstosObjetosDeDerrota.Length;
    }

    void Update() {
        // GetKey takes a Unity key name and is true on every frame the key is held, not just the
        // first press.
        if (Input.GetKey(TeclaParaQuitarElJuego)) {
            Debug.Log("Juego terminado a los \n" + Time.timeSinceLevelLoad + " segundos. (Desde Script de Victoria)");
            Application.Quit();
        }
    }


    void OnTriggerEnter(Collider colliderExterno) {
        if (estado == 0) {
            estado = 1;

            float tiempoAUX = Time.timeSinceLevelLoad;

            Debug.Log("¡Otro Collider entro al ColliderTrigger \ndel punto de victoria!");

            // Times of 60 s or more are shown in minutes with two decimals, for example 90 s
            // becomes 1.5 and prints "1.50 minutos". Shorter times are rounded to whole seconds,
            // so 42.6 prints "43 Segundos!!!".
            if (tiempoAUX >= 60) {
                tiempoAUX = tiempoAUX / 60;

                ImprimirTiempoEn.text = tiempoAUX.ToString("#.00") + " minutos";
            }
            else {
                ImprimirTiempoEn.text = tiempoAUX.ToString("#") + " Segundos!!!";
            }

            // The defeat objects are switched off before the victory objects are switched on, all
            // in the same frame as the trigger.
            if (sizeElementosPorDesactivar > 0) {
                for (i = 0; i < sizeElementosPorDesactivar; i++) {
                    DetenerEstosObjetosDeDerrota[i].gameObject.SetActive(false);
                }
                Debug.Log("Victoria a los:" + Time.timeSinceLevelLoad + " segundos. \n");
                Debug.Log("Victoria: Screemer OFF \n");
            }
            else {
                Debug.Log("Victoria a los:" + Time.timeSinceLevelLoad + " segundos. \n");
                Debug.Log("Victoria: Screemer INEXISTENTE \n");
            }
            if (sizeElementosPorActivar > 0) {
                for (i = 0; i < sizeElementosPorActivar; i++) {
                    ActivarEstosObjetosDeVictoria[i].gameObject.SetActive(true);
                }
                Debug.Log("Victoria: Pantalla de victoria ON \n");
            }
            else {
                Debug.Log("Victoria: Pantalla de victoria INEXISTENTE \n");
            }
        }
    }
}
