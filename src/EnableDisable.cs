/*
 * Switches other GameObjects whenever this one is enabled or disabled. On enable, the first list
 * is switched on and the second off. On disable, the third list is switched off and the fourth on.
 */
using UnityEngine;

public class EnableDisable : MonoBehaviour
{
    [SerializeField]
    private GameObject[] _syncroneEnableObjects;

    [SerializeField]
    private GameObject[] _asyncroneEnableObjects;


    [SerializeField]
    private GameObject[] _syncroneDisableObjects;

    [SerializeField]
    private GameObject[] _asyncroneDisableObjects;

    private void OnEnable()
    {
        foreach (GameObject obj in _syncroneEnableObjects)
            obj.SetActive(true);

        foreach (GameObject obj in _asyncroneEnableObjects)
            obj.SetActive(false);
    }

    /// <summary>
    /// Unity also calls OnDisable when this object is destroyed or its scene unloads, so these
    /// lists are toggled then too.
    /// </summary>
    private void OnDisable()
    {
        foreach (GameObject obj in _syncroneDisableObjects)
            obj.SetActive(false);

        foreach (GameObject obj in _asyncroneDisableObjects)
            obj.SetActive(true);
    }
}
