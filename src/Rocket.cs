/*
 * Flies a physics rocket from keyboard input and ends each attempt by loading another scene. While
 * the state is Alive, Update reads Space for thrust and A or D for rotation. A collision's tag
 * decides the outcome: "Friendly" only logs, "End" plays the success effects and loads the next
 * build-index scene after one second, and any other tag plays the death effects and reloads scene
 * 0. Leaving Alive blocks all later input and collisions until the scene changes.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.PlayerLoop;

public class Rocket : MonoBehaviour {
    
    [SerializeField] AudioClip Engine, SuccessSound, DeathSound;
    [SerializeField] ParticleSystem mainEnginerParticle, successParticle, deathParticle;
    
    private Rigidbody rigidbody;
    private AudioSource audioSource;
    
    [SerializeField] private float rcsThrust=100f ,mainThrust=100f ;
    /// <summary>
    /// Only the two sequences change this, and it never returns to Alive; a fresh scene load gives
    /// a new instance.
    /// </summary>
    private State state = State.Alive;
    
    private void Start() {
        rigidbody = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
    }
    // Update is called once per frame
    void Update() {
        if (state == State.Alive)
        {
            print("Update");
            RespondtoThrustInput();
            RespondtoRotateInput();
        }
    }
    void OnCollisionEnter(Collision collision) {
        // Ignoring later hits stops a second sequence from queuing another scene load.
        if (state != State.Alive) { return; }
        {
            print("collision");
            switch (collision.gameObject.tag) {
                    case "Friendly":
                        print("Sucessful Landing");
                        break;
                    case "End":
                        SuccessSequence();
                        break;
                        default:
                        DeathSequence();
                        break;
                }
            
        }
    }
    
        void SuccessSequence() {
        state = State.Transcending;
        audioSource.Stop();
        audioSource.PlayOneShot(SuccessSound);
        successParticle.Play();
        // The load is called by its name string after a one-second delay, so renaming
        // LoadNextScene breaks it without a compile error.
        Invoke("LoadNextScene",1f);
        
    }
    
        void DeathSequence() {
        state = State.Dying;
        audioSource.Stop();
   
        print("death Sound");
        audioSource.PlayOneShot(DeathSound);
        deathParticle.Play();
        Invoke("LoadFirstLevel",1f);
    }

        void LoadFirstLevel() {
            SceneManager.LoadScene(0);
        }
    
        void LoadNextScene() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        
        
    }
    
    private void RespondtoThrustInput() {
  
        if (Input.GetKey(KeyCode.Space))
        {
            
            ApplyThrusting();
      
        }
        else { 
            audioSource.Stop();
            mainEnginerParticle.Stop();
            
            print("No sound"); 
        }
    }
    
    private void ApplyThrusting() {
        
        // With mainThrust 100 at a deltaTime of 0.016, this frame adds a force of 1.6.
        rigidbody.AddRelativeForce(Vector3.up *mainThrust * Time.deltaTime);
        // Without this check the clip would restart every frame that Space is held.
        if (!audioSource.isPlaying) {
       
            audioSource.PlayOneShot(Engine);
            print("playing sound");
        }
        mainEnginerParticle.Play();
        
    }
    
    
    
    private void RespondtoRotateInput()
    {
       
        // Freezing stops physics spin from fighting the manual rotation, and unfreezing afterwards
        // lets collisions turn the rocket again.
        rigidbody.freezeRotation = true;
        // With rcsThrust 100 and a deltaTime of 0.02, the rocket turns 2 degrees this frame.
        float rotationSpeed = rcsThrust * Time.deltaTime;
  

       // If both keys are held, A wins.
       if (Input.GetKey(KeyCode.A))
        {
            print("Rotating left");
            transform.Rotate(Vector3.forward * rotationSpeed);
          
        }
        else if (Input.GetKey(KeyCode.D))
        {
            print("Rotating right");
            transform.Rotate(-Vector3.forward * rotationSpeed);
           
        }

       rigidbody.freezeRotation = false;
       

    }
    
        
        
    enum State { Alive, Dying,Transcending };
}
