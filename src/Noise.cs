/*
 * Produces a smoothly drifting value in -1 to 1 by walking a random point diagonally across Perlin
 * noise.
 */
using UnityEngine;

class Noise {

	private Vector2 seed;
	private float speed;

	public Noise(float speed)
	{
		seed = new Vector2(Random.value, Random.value);
		this.speed = speed;
	}

	// returns a smooth value between -1 and 1
	public float Update()
	{
		seed += Vector2.one * speed * Time.deltaTime;
		return Mathf.PerlinNoise(seed.x, seed.y) * 2f - 1f;
	}
}
