// Stands in for the CameraFilterPack Manga Flash White camera effect: holds its settings, draws nothing.
using UnityEngine;

public class CameraFilterPack_Drawing_Manga_FlashWhite : MonoBehaviour
{
    public float Intensity;
}
