/*
 * Builds a square grid of line objects from linePrefab at scene start, all parented under one new
 * object so RemoveGrid can destroy the whole grid at once.
 */
using UnityEngine;
public class GridManager : MonoBehaviour
{
    public int gridSize = 10;
    public GameObject linePrefab;
    private GameObject gridParent;
    void Start()
    {
        CreateGrid();
    }
    public void CreateGrid()
    {
        gridParent = new GameObject("Grid");
        // For gridSize 10, i runs from -10 to 10, making 21 vertical and 21 horizontal lines.
        for (int i = -gridSize; i <= gridSize; i++)
        {
            CreateLine(new Vector2(i, -gridSize), new Vector2(i, gridSize));
            CreateLine(new Vector2(-gridSize, i), new Vector2(gridSize, i));
        }
    }
    void CreateLine(Vector2 start, Vector2 end)
    {
        GameObject line = Instantiate(linePrefab, gridParent.transform);
        LineRenderer lr = line.GetComponent<LineRenderer>();
        lr.SetPosition(0, start);
        lr.SetPosition(1, end);
    }
    public void RemoveGrid()
    {
        Destroy(gridParent);
    }
}
