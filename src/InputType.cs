/*
 * Declares two input sources, Keyboard and Mobile; Keyboard is the enum's default value.
 */
using UnityEngine;

public enum InputType { Keyboard, Mobile }
