/*
 * Places a random number of copies of one prefab on distinct, randomly chosen points. Awake picks
 * the count and reports it through the UnityEvent. Start shuffles the point indices and
 * instantiates copies at the first ones, under the container.
 */
using UnityEngine;
using UnityEngine.Events;
using YusamCommon;

namespace Game
{
  public class GamePickupableSpawner : YuCoMonoBehaviour
  {
    [SerializeField] private int _spawnCountMin = 1;
    [SerializeField] private int _spawnCountMax = 1;

    [SerializeField] private Transform _container;
    [SerializeField] private Transform[] _points;
    [SerializeField] private GameObject _prefab;

    [SerializeField] private UnityEvent<int> _onSpawnCountSetup;

    private int _spawnCount;

    private void Awake()
    {
      // The integer Range excludes its max, so min 1 and max 3 yield 1 or 2, while equal min and
      // max yield min.
      _spawnCount = UnityEngine.Random.Range(_spawnCountMin, _spawnCountMax);
      _onSpawnCountSetup?.Invoke(_spawnCount);
    }

    private void Start()
    {
      SpawnPrefabs();
    }

    private void SpawnPrefabs()
    {
      // The count is capped at the number of points, so no point gets two copies: a count of 5
      // with 3 points spawns 3.
      int spawnTake = Mathf.Min(_spawnCount, _points.Length);

      int[] pointsIndices = new int[_points.Length];
      for (int i = 0; i < pointsIndices.Length; i++)
      {
        pointsIndices[i] = i;
      }

      // Fisher-Yates shuffle: each index i swaps with a random index in 0..i, which gives every
      // ordering an equal chance.
      for (int i = pointsIndices.Length - 1; i > 0; i--)
      {
        int randomIndex = UnityEngine.Random.Range(0, i + 1);
        (pointsIndices[i], pointsIndices[randomIndex]) = (pointsIndices[randomIndex], pointsIndices[i]);
      }

      for (int i = 0; i < spawnTake; i++)
      {
        Instantiate(_prefab, _points[pointsIndices[i]].position, Quaternion.identity, _container);
      }
    }

  }
}
