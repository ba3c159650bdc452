/*
 * Base behaviour for objects that freeze and unfreeze one by one. Pause saves, then stops, the
 * component's updates, its rigidbody and its animator, and Resume puts that state back. The
 * enabled flag doubles as the paused flag, so disabling the component elsewhere makes Pause return
 * false and Resume treat it as paused.
 */
using UnityEngine;

public class PauseableObject : MonoBehaviour
{
    protected Rigidbody mRigidBody;
    protected Animator mAnimator;
    protected Vector3 mVelocityBackup ;
    protected Vector3 mAngularVelocityBackup;
    protected RigidbodyConstraints mRigidbodyConstraintsBackup;
    protected float mAnimationSpeed;
    protected float mAnimationSpeedBackup;

    protected virtual void Awake()
    {
        mRigidBody = GetComponent<Rigidbody>();
        mAnimator = GetComponent<Animator>();
        // Tracked separately so the requested speed is kept even without an Animator.
        mAnimationSpeed = 1.0f;
    }

    virtual public bool Pause()
    {
        if (enabled)
        {
            enabled = false;

            if (mRigidBody != null)
            {
                mVelocityBackup = mRigidBody.velocity;
                mAngularVelocityBackup = mRigidBody.angularVelocity;
                mRigidBody.velocity = Vector3.zero;
                mRigidBody.angularVelocity = Vector3.zero;

                mRigidbodyConstraintsBackup = mRigidBody.constraints;
                // FreezeAll keeps the zeroed body from being moved by gravity or collisions while
                // paused.
                mRigidBody.constraints = RigidbodyConstraints.FreezeAll;
            }

            mAnimationSpeedBackup = mAnimationSpeed;
            SetAnimationSpeed(0f);
            return true;
        }

        return false;
    }

    virtual public bool Resume()
    {
        if (!enabled)
        {
            enabled = true;

            if (mRigidBody != null)
            {
                // VelocityChange adds the saved velocity at once, ignoring mass, on top of the
                // body's current velocity.
                mRigidBody.AddForce(mVelocityBackup, ForceMode.VelocityChange);
                mRigidBody.AddTorque(mAngularVelocityBackup, ForceMode.VelocityChange);
                mRigidBody.constraints = mRigidbodyConstraintsBackup;
            }

            SetAnimationSpeed(mAnimationSpeedBackup);
            return true;
        }

        return false;
    }

    public void SetAnimationSpeed(float speed)
    {
        mAnimationSpeed = speed;
        if (mAnimator != null)
        {
            mAnimator.speed = speed;
        }
    }
    public float GetAnimationSpeed()
    {
        return mAnimationSpeed;
    }
}
