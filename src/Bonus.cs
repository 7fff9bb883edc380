/*
 * Base for pickups; each subclass applies its effect in Activate.
 */
using UnityEngine;

public abstract class Bonus : MonoBehaviour
{
	protected GameObject _player;

	public abstract void Activate(Raquette r);
}
