/*
 * Subclass of Preload that adds nothing, so it behaves exactly as Preload.
 */
using UnityEngine;

public class PreloadAssetManagerExample : Preload
{
}
