/*
 * Exposes the most recently awakened loading-screen GUI instance through a static getter, which
 * returns null until one wakes.
 */
using UnityEngine;

public class iGUICode_Loading : MonoBehaviour
{

    [HideInInspector]
    public iGUI.iGUILabel label1;
    [HideInInspector]
    public iGUI.iGUIRoot root1;

    private static iGUICode_Loading instance;

    void Awake()
    {
        instance = this;
    }
    public static iGUICode_Loading getInstance()
    {
        return instance;
    }

}
