/*
 * Keeps the camera's orthographic size fitted to the screen. Each frame it blends between a size
 * that keeps the reference width and the size that keeps the starting height.
 */
using UnityEngine;

public class CameraConstantWidth : MonoBehaviour
{
    [SerializeField]
    [Range(0f, 1f)]
    private float _widthOrHeight;

    [SerializeField]
    private Vector2 _defaultResolution = new Vector2(1920f, 1080f);

    private Camera _mainCamera;

    private float _initialSize;
    private float _targetAspect;

    private void Awake()
    {
        _mainCamera = Camera.main;
        _initialSize = _mainCamera.orthographicSize;

        _targetAspect = _defaultResolution.x / _defaultResolution.y;
    }

    private void Update()
    {
        // At the 1920x1080 reference (aspect 1.778) on a 4:3 screen (aspect 1.333), this gives
        // initial × 1.333, which widens the view so the reference width still fits.
        var constantWidthSize = _initialSize * (_targetAspect / _mainCamera.aspect);

        // A slider value of 0 keeps the width and 1 keeps the starting height size.
        _mainCamera.orthographicSize = Mathf.Lerp(constantWidthSize, _initialSize, _widthOrHeight);
    }
}
