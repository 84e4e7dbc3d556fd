/*
 * Base class exposing one key-to-text dictionary, which subclasses fill in their initLang
 * overrides.
 */
using System.Collections.Generic;
using UnityEngine;

public class LangStore
{
	public virtual void initLang()
	{

	}
	public Dictionary<string, string> words = new Dictionary<string, string> ();
}
