/*
 * Declares four named drift modes; Normal is the default value of the enum.
 */
using UnityEngine;

public enum DriftMode { Normal, Power, Delay, DelayPower }
