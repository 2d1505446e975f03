/*
 * Unity component whose Start and Update hooks contain no statements.
 */
using UnityEngine;

public class ArchivementPanelOpen : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
