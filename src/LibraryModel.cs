/*
 * Holds one scene-wide movie library. movieData stores every movie, each MovieList names a subset
 * by index into movieData, and SetMovieList builds CurrentMovies from those indices and raises
 * OnMovieListChanged. The first list is selected on Start, so movieLists must not be empty.
 */
using UnityEngine;

[System.Serializable]
public class MovieList
{
    public string name;
    public int[] movieIds;
}

public class LibraryModel : MonoBehaviour
{
    public static LibraryModel Instance { get; private set; }
    public static event System.Action OnMovieListChanged;

    private MovieData[] _currentMovies;
    public MovieData[] CurrentMovies {
        get {
            return _currentMovies;
        }
    }

    public MovieData[] movieData;
    public MovieList[] movieLists;
  

    void Awake()
    {
        // A second instance destroys its own GameObject, so Instance stays with the first one.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    void Start()
    {
        SetMovieList(movieLists[0]);
    }

    public void SetMovieList(MovieList newMovieList)
    {
        _currentMovies = new MovieData[newMovieList.movieIds.Length];
        for (int i = 0; i < newMovieList.movieIds.Length; i++)
        {
            // movieIds are used as array positions in movieData rather than matched by value, so
            // an out-of-range id throws.
            _currentMovies[i] = movieData[newMovieList.movieIds[i]];
        }
        if (OnMovieListChanged != null)
        {
            OnMovieListChanged();
        }       
    }
}
