/*
 * Destroys any queen, soldier or hedgehog that stays in contact with this object's collider.
 */
using UnityEngine;

public class AliceOuterSpace : MonoBehaviour {

    // detect the collision with something 
    void OnCollisionStay(Collision collision)
    {

        if (collision.collider.tag == "bonus_game_queen" || collision.collider.tag == "bonus_game_soldier" || collision.collider.tag == "bonus_game_hedgehog")
        {
            Destroy(collision.gameObject);
        }
    }
}
