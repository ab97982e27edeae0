public class Deermov1 : Deermovemrnt { }
