/*
 * Pairs a player's iuid with a head image path and a loaded sprite.
 */
using UnityEngine;

public class DownHeadImage
{
    public string iuid;
    public string imagePath;
    public Sprite spriteImage;
}
