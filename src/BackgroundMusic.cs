/*
 * Keeps one background music object across scene loads: if more than one AudioSource named
 * BackgroundMusic exists, this object is destroyed, otherwise it survives scene loads.
 */
using UnityEngine;
using System.Linq;

public class BackgroundMusic : MonoBehaviour {

	void Awake()
	{
		var sources = FindObjectsOfType<AudioSource>().Where(o => o.name == "BackgroundMusic");

		if (sources.Count() > 1)
		{
			DestroyImmediate(this.gameObject);
		}
		else
		{
			DontDestroyOnLoad(this.gameObject);
		}
	}
}
