/*
 * Serializable class holding one public string array.
 */
using System;
using UnityEngine;
using MiniJSON;
using UnityEngine.UI;

[Serializable]
public class IdiomaManager{

    /// <summary>
    /// Public, so Unity's serializer includes this field.
    /// </summary>
    public string[] Idioma;
}
