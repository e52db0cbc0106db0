using UnityEngine;

/// <summary>
/// The ride path under the name the IxreVio_ and QUAREREN_ ride scripts use.
/// </summary>
public class IxreVio_RidePath : RidePath {
}
