using UnityEngine;

public class jBanch : MonoBehaviour
{
    public bool Enabled;
    public bool Completed;

    public string[] Banch; // Типы ударов, которые составляют комбо
    /// <summary>
    /// Must equal Banch.Length; the subclasses set it from that value.
    /// </summary>
    public int Size; // Размер массива комбо (защита от выхода за масссив)
    /// <summary>
    /// Hits[i] is the hit for step Banch[i], so both arrays need the same length.
    /// </summary>
    public jHit[] Hits; // Типы ударов, которые составляют комбо
}
