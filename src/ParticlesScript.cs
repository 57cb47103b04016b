/// <summary>
/// This script contains all particle effect codes.
/// </summary>
using UnityEngine;

/// <summary>
/// Plays this object's animation when enabled and switches the effect off once the animation stops.
/// </summary>
public class ParticlesScript : MonoBehaviour 
{
	#region [ Animations & Variables ]
	private Animation customParticleAnim;
	private AnimationState state;
	#endregion
	
	#region [ Monos ]
	//start function
	void Start()
	{
		//Most important  thing is to fetch the current objects 
		//animation for multyple purpose use.
		customParticleAnim = this.gameObject.animation;
	}
	
	// Update is called once per frame
	void Update()
	{
		//Automatically check whether animation is on 
		//once its not playing on screen step into the condition.
		if(customParticleAnim.isPlaying!= true)
		{
			// Only "FX_powerUp" disables itself. Every other effect disables its parent, so it
			// needs a parent.
			if(this.gameObject.name == "FX_powerUp")
			{
				this.gameObject.active = false;
			}
			else
			{
				//disable the parent object
				this.gameObject.transform.parent.gameObject.SetActiveRecursively(false);
			}
		}
	}
	//once the player picks the powerup then the animation
	//will start playing automatically on performing scale animation.
	void OnEnable()
	{
		// OnEnable can run before Start, so on the first enable the animation is still null and
		// Play is skipped here.
		if(customParticleAnim != null)
			customParticleAnim.Play();
	}
	#endregion
}
