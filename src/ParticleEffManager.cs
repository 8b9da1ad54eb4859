/*
 * The fishing scene's particle effects (on the SceneMgr_InGame object): one ParticleSystem per
 * ParticleEffType, in the enum's order; ShowEffect moves that effect to a place and plays it.
 */
using UnityEngine;

public class ParticleEffManager : MonoBehaviour
{
    public ParticleSystem[] m_arrParticle;

    public void ShowEffect(ParticleEffType eType, Vector3 vPos)
    {
        ParticleSystem particle = m_arrParticle[(int)eType];

        particle.transform.position = vPos;
        particle.Play();
    }
}
