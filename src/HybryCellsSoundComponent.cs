using UnityEngine;

public class HybryCellsSoundComponent : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
