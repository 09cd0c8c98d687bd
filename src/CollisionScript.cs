/*
 * Forwards each physics collision on this object to GamePlayScript.CRASH_OBJ on the game
 * controller, passing the other object's name and tag plus this object, after logging them.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

    public dec obj;

    void Start()
    {
        obj = GameObject.Find("DEC _dont del").GetComponent<dec>();
    }
    void OnCollisionEnter(Collision other)
    {
        print("why");
        print("scr:      " + transform.name + "          collided by :   " + other.transform.name +"    collided tag by :   "+other.transform.tag);
        GameObject.Find("0_GAME_CONTROLLER").GetComponent<GamePlayScript>().CRASH_OBJ(other.gameObject.name, other.gameObject.tag, this.gameObject);
    }

}
