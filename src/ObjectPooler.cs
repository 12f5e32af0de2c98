/*
 * Pre-creates inactive copies of projectile prefabs and hands them out by tag through the static
 * SharedInstance, which Awake sets. Start replaces every pool item's prefab with a bolt chosen
 * from PlayerController.Inst.ALLBolt, so PlayerController.Inst must already be set. It then
 * instantiates amountToPool copies of each item. GetPooledObject reuses the first inactive copy
 * with the tag, or grows the pool when the item allows it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ObjectPoolItem
{
    public GameObject objectToPool;
    public int amountToPool;
    public bool shouldExpand;
}

public class ObjectPooler : MonoBehaviour
{
    public static ObjectPooler SharedInstance;
    public List<ObjectPoolItem> itemsToPool;
    public List<GameObject> pooledObjects;
    void Awake()
    {	
        SharedInstance = this;
    }

    void Start()
    {
        for (int i = 0; i < itemsToPool.Count;  i++)
        {
            // The purchase count saved for the current ship selects the bolt, clamped to the last
            // index: a count of 5 with three bolts uses index 2.
            int x = PlayerPrefs.GetInt("PurchasedShip" + PlayerPrefs.GetString("CurrentShip"));
            if(x > PlayerController.Inst.ALLBolt.Length - 1)
            {
                x = PlayerController.Inst.ALLBolt.Length - 1;
            }
            itemsToPool[i].objectToPool = PlayerController.Inst.ALLBolt[x];
        }
        pooledObjects = new List<GameObject>();
        foreach (ObjectPoolItem item in itemsToPool)
        {
            for (int i = 0; i < item.amountToPool; i++)
            {
                GameObject obj = Instantiate(item.objectToPool);
                obj.SetActive(false);
                pooledObjects.Add(obj);
            }
        }
    }

    public GameObject GetPooledObject(string tag)
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            if (!pooledObjects[i].activeInHierarchy && pooledObjects[i].tag == tag)
            {
                return pooledObjects[i];
            }
        }

        foreach (ObjectPoolItem item in itemsToPool)
        {
            if (item.objectToPool.tag == tag)
            {
                if (item.shouldExpand)
                {
                    GameObject obj = Instantiate(item.objectToPool);
                    obj.SetActive(false);
                    pooledObjects.Add(obj);
                    return obj;
                }
            }
        }
        // Null means every copy with that tag is in use and no matching item may expand, or no
        // item has that tag.
        return null;
    }


    // Update is called once per frame
    void Update()
    {

    }
}
