/*
 * A callback type for a buff flash that takes no arguments and returns nothing.
 */
using UnityEngine;

internal delegate void BuffFlashFunc();
