using UnityEngine;

/// <summary>
/// The cat. Its object is named and tagged "Player".
/// </summary>
public class Player : MonoBehaviour
{
    // The items it carries. Kalagh and Palang heal only at exactly 3.
    public int numOfEquipment;

    void OnCollisionEnter2D(Collision2D target)
    {
        // Frog.changeFace retags the frog bigEnemy, so a second touch doesn't start it again.
        if (target.transform.tag == "Frog")
        {
            StartCoroutine(target.gameObject.GetComponent<Frog>().changeFace());
        }
    }
}
