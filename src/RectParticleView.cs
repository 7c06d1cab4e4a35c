/*
 * Builds one RectObjectAnimation child per symbol position and per reel from the supplied point
 * lists, then plays or stops them by key. Awake creates both dictionaries, and Init must run
 * before any Play or Stop call. Lookups use the dictionary indexer, which throws on a key that
 * Init never added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RectParticleView : MonoBehaviour
{
	/// <summary>
	/// Each lifetime is passed to RectObjectAnimation.Config as its "duration".
	/// </summary>
	const float SYMBOL_RECT_PARTICLE_LIFE = 0.4f;
	const float REEL_RECT_PARTICLE_LIFE = 1.0f;

	/// <summary>
	/// Created in Awake with SymbolPosEqualityComparer, so equal positions share one entry.
	/// </summary>
	Dictionary<SymbolPos, RectObjectAnimation> _symbolParticles;
	Dictionary<int, RectObjectAnimation> _reelParticles;

	public RectParticleView ()
	{
	}

	public void Init(
		Dictionary<SymbolPos, List<Vector3> > symbolPoints,
		Dictionary<int, List<Vector3> > reelPoints)
	{
		InitSymbolParticles (symbolPoints);
		InitReelParticles (reelPoints);
	}

	public void PlaySymbolRects(List<SymbolPos> tiles)
	{
		foreach(SymbolPos tile in tiles) {
			PlaySymbolRect(tile);
		}
	}

	public void StopSymbolRects()
	{
		foreach(KeyValuePair<SymbolPos, RectObjectAnimation> kv in _symbolParticles) {
			kv.Value.Stop();
		}
	}

	public void PlayReelRect(int tile)
	{
		_reelParticles [tile].Play ();
	}

	public void StopAllReelRect()
	{
		// Reel keys must run from 0 to Count-1 for this loop to reach each one; with keys 0, 1 and
		// 2 it stops all three.
		for(int i = 0; i < _reelParticles.Count; ++i) {
			StopReelRect(i);
		}
	}

	public void StopReelRect(int pos)
	{
		_reelParticles [pos].Stop ();
	}

	void InitSymbolParticles(
		Dictionary<SymbolPos, List<Vector3> > symbolPoints)
	{
		foreach(KeyValuePair<SymbolPos, List<Vector3> > kv in symbolPoints) {
			SymbolPos tile = kv.Key;
			Hashtable param = new Hashtable() {
				{"name", string.Format ("Symbol_{0}_{1}", tile.Reel, tile.Index)},
				{"points", kv.Value},
				{"time", SYMBOL_RECT_PARTICLE_LIFE},
			};

			// Add throws on a key already present, so a second Init call fails.
			_symbolParticles.Add(tile, CreateOneParticle(param));
		}
	}

	void InitReelParticles(
		Dictionary<int, List<Vector3> > reelPoints)
	{
		foreach(KeyValuePair<int, List<Vector3> > kv in reelPoints) {
			Hashtable param = new Hashtable() {
				{"name", "Reel_" + kv.Key.ToString()},
				{"points", kv.Value},
				{"time", REEL_RECT_PARTICLE_LIFE},
			};

			_reelParticles.Add(kv.Key, CreateOneParticle(param));
		}
	}

	/* params:
	 * 	name: string
	 * 	points: list<Vector3>
	 * 	time: float
	 */
	RectObjectAnimation CreateOneParticle(Hashtable param)
	{
		// For reel 2, index 1 this gives "_Particle_Symbol_2_1". Parenting to this transform keeps
		// the particle under the view.
		GameObject go = new GameObject("_Particle_" + param["name"].ToString());
		go.transform.parent = this.transform;
		RectObjectAnimation roa = go.AddComponent<RectObjectAnimation>();
		roa.Config(new Hashtable() {
			{"points", param["points"]},
			{"duration", param["time"]},
		});
		return roa;
	}

	void PlaySymbolRect(SymbolPos tile)
	{
		_symbolParticles [tile].Play ();
	}

	void Awake()
	{
		_symbolParticles = new Dictionary<SymbolPos, RectObjectAnimation>(new SymbolPosEqualityComparer());
		_reelParticles = new Dictionary<int, RectObjectAnimation> ();
	}

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
