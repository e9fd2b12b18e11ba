public enum NPCType {
}
