/*
 * An empty MonoBehaviour whose constructor does nothing.
 */
using UnityEngine;

public class IAPProductsLoader : MonoBehaviour
{
	public IAPProductsLoader()
	{

	}

	
}
