namespace Monster.Common
{
    /// <summary>
    /// Proportional-integral-derivative controller, updated once per step with the current error.
    /// </summary>
    public class PIDController
    {
        private readonly float p, i, d;
        private float integral;
        private float lastError;
        private bool hasLastError;

        public PIDController(float p, float i, float d)
        {
            this.p = p;
            this.i = i;
            this.d = d;
        }

        public float Update(float error)
        {
            integral += error;
            // No derivative on the first step after a reset, so the output does not jump.
            float derivative = hasLastError ? error - lastError : 0f;
            lastError = error;
            hasLastError = true;
            return p * error + i * integral + d * derivative;
        }

        public void Reset()
        {
            integral = 0f;
            lastError = 0f;
            hasLastError = false;
        }
    }
}
