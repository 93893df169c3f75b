/*
 * Rigidbody movement and rotation helpers for top-down control. Call the input helper in Update to
 * aim the transform and get a velocity. Pass that velocity, or a direction and speed, to the
 * FixedUpdate movers.
 */
using UnityEngine;

namespace AtomicCommon
{
    public static class AtCoRigidBodyHelper
    {
        public static Vector3 CheckInputInUpdateAndCalcVelocity(Transform transform, Camera camera, float moveSpeed)
        {
            var mousePosition = Input.mousePosition;
            // The camera's height is used as the screen-to-world depth, placing the point that far
            // from the camera along its view.
            var lookPosition = camera.ScreenToWorldPoint(new Vector3(mousePosition.x, mousePosition.y, camera.transform.position.y));
            transform.LookAt(lookPosition + new Vector3(0, transform.position.y, 0));

            // Raw axes are normalized so diagonal input is not faster: (1, 0, 1) becomes about
            // (0.707, 0, 0.707) before scaling by moveSpeed.
            var velocity = new Vector3(Input.GetAxisRaw("Horizontal"), 0.0f, Input.GetAxisRaw("Vertical")).normalized * moveSpeed;
            return velocity;
        }
        public static void MoveInFixedUpdate(Rigidbody rb, Vector3 velocity, float deltaTime)
        {
            // Velocity is applied as a position step, so 5 units/s over a 0.02 s step moves 0.1.
            rb.MovePosition(rb.position + velocity * deltaTime);
        }
        public static void MoveInFixedUpdate(Rigidbody rb, Vector3 moveDirection, float moveSpeed, float deltaTime)
        {
            // Clearing linearVelocity stops leftover physics velocity from adding to the kinematic
            // step. moveDirection is not normalized here, so its length scales the speed.
            rb.linearVelocity = Vector3.zero;
            rb.MovePosition(rb.position + moveDirection * (moveSpeed * deltaTime));
        }
        public static void RotateInFixedUpdate(Rigidbody rb, Vector3 moveDirection, float rotateSpeed, float deltaTime)
        {
            // LookRotation needs a nonzero direction; with no movement the current rotation is
            // kept.
            if (moveDirection == Vector3.zero) return;
            var lookDirection = Quaternion.LookRotation(moveDirection.normalized); // 회전 방향 설정 Vector3.forword는 앞쪽 주시 방향 굳이 입력할 필요없음
            // rb.rotation : 현재 회전 값 / lookDirection : 회전하려는 목적지 / 마지막값 = 1 == 현재 각도에서 목적지 회전값만큼 회전
            var newRotation = Quaternion.Lerp(rb.rotation, lookDirection, rotateSpeed * deltaTime);
            rb.linearVelocity = Vector3.zero;
            rb.MoveRotation(newRotation);
        }
        public static void AddExplosionForce(Rigidbody rb, float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            rb.AddExplosionForce(explosionForce, explosionPosition, explosionRadius);
        }
    }
}
