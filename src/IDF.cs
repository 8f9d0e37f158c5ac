/*
 * Contract with a coroutine Start and DF, which can change a float in place for two units.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface IDF
{
    IEnumerator Start();
    void DF(Unit utA, Unit utV, ref float dTemp);
}
