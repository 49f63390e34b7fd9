/*
 * Chooses front, back or all wheels, numbered from 1, so All is 3.
 */
using UnityEngine;

public enum JWheelType
{
	Front=1,
	Back,
	All	
}
