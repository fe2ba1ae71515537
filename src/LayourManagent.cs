/*
 * Moves every active ShowLayer object between layer index 14 and the Default layer; on the way
 * back an object named "Cabresto" goes to layer 13 instead. Inactive objects keep their layer.
 */
using UnityEngine;

public class LayourManagent : MonoBehaviour {
    public Transform[] ShowLayer;
    public void isLayer(bool arg)
    {
        if (arg)
        {
            foreach (Transform go in ShowLayer)
            {
                if (go.gameObject.activeSelf)
                {
                    go.gameObject.layer = 14;
                }
            }


        }
        else
        {
            foreach (Transform go in ShowLayer)
            {
                if (go.gameObject.activeSelf)
                {
                    if (go.name != "Cabresto")
                    {
                        go.gameObject.layer = LayerMask.NameToLayer("Default");
                    }
                    else
                    {
                        go.gameObject.layer = 13;
                    }
                }
            }
        }
    }
}
