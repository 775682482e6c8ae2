/*
 * Defines a callback type reporting a gift-code result as success flag, integer value and message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public delegate void PelvetroGiftCodeResultHandler(bool success, int value, string message);
