/*
 * Handles objects that leave a boundary trigger: a clone of the current ship's bolt is
 * deactivated, and any other object is destroyed.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour
{

    void OnTriggerExit(Collider other)
    {
        int index = PlayerPrefs.GetInt("PurchasedShip" + PlayerPrefs.GetString("CurrentShip"));
        // The purchased-ship index is capped at the last ALLBolt entry.
        if (index > PlayerController.Inst.ALLBolt.Length - 1)
        {
            index = PlayerController.Inst.ALLBolt.Length - 1;
        }
        
        if (other.name == PlayerController.Inst.ALLBolt[index].name+"(Clone)")
        {
            other.gameObject.SetActive(false);
        }
        else
        {
            Destroy(other.gameObject);
        }
    }
}
