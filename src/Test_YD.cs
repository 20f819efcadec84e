/*
 * Declares Show, a delegate with no parameters and no return value.
 */
using UnityEngine;

public delegate void Show();
