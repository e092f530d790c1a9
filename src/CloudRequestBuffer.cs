/*
 * Holds a list of CloudRequest objects in a class Unity can serialize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CloudRequestBuffer
{
    [SerializeField]
    public List<CloudRequest> cloudRequests;

    public CloudRequestBuffer(List<CloudRequest> requests)
    {
        // Keeps the caller's list reference, not a copy.
        cloudRequests = requests;
    }
}
