public class PlayerVitals { }
