/*
 * An empty MonoBehaviour with no fields or methods.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class ModifiedDate : MonoBehaviour
{

}
