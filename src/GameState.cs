public class GameState : Singleton<GameState>
{
    public enum State { Menu, Playing, Dead }

    public State state;
}
