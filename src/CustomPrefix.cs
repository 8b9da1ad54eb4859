/*
 * Custom prefix kinds with explicit values 0 to 3, where Nil is 0.
 */
using UnityEngine;


public enum CustomPrefix
{
	Nil     = 0,
	Aquarium = 1,
	InAquarium = 2,
	Charge = 3
}
