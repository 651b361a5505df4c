/*
 * Holds camera-drag settings and caches the main camera's GUILayer at start; its per-frame Update
 * body is empty.
 */
using UnityEngine;

public class camControlKran : MonoBehaviour
{
  public float dragSpeed = 2f;
  private Vector3 dragOrigin;
  private GUILayer gl;
  private Touch touch;
  public static bool canMoveCam;
  private bool cantMove;

  private void Start()
  {
    this.gl = Camera.main.GetComponent<GUILayer>();
  }

  private void Update()
  {
  }
}
