/*
 * A scene component with empty Start and Update hooks and an ad setup method that assigns a local
 * identifier.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class adsClass : MonoBehaviour
{

    public virtual void adsInitialization()
    {
		string myID = "YOUR_AD_UNIT_ID";
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
