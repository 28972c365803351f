// Stand-in for Unity's NavMeshAgent: no path finding; each frame it moves its transform straight toward
// the destination in x and z at speed, keeping its height.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        private Vector3 _destination;
        private bool _hasDestination;

        public Vector3 destination
        {
            get => _destination;
            set => SetDestination(value);
        }

        public bool SetDestination(Vector3 target)
        {
            _destination = target;
            _hasDestination = true;
            return true;
        }

        private void Update()
        {
            if (_hasDestination)
            {
                Vector3 position = transform.position;
                Vector3 target = new Vector3(_destination.x, position.y, _destination.z);
                transform.position = Vector3.MoveTowards(position, target, speed * Time.deltaTime);
                _hasDestination = transform.position != target;
            }
        }
    }
}
